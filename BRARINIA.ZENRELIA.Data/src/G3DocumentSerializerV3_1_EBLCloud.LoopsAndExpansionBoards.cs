/*
 * Reads and writes the loop, loop-unit, I/O-matrix, expansion-board and 9908 sections of a
 * line-based text document. Each block opens with a "START tag" line and ends at a line for which
 * CheckEnd matches the tag, and each property is a keyword followed by its value. Writers emit
 * blocks through WL, adding one tab of indentation per nesting level. Readers take tokenised lines
 * from NextLine, dispatch on the first token and call a nested reader when a START line names a
 * child block. Each reader runs just after its START line has been consumed and returns at its end
 * line, so the caller's next NextLine sees the following sibling; loops and IOMs are filled by
 * position into existing collections, while loop units and boards are created, parented and
 * registered with _Doc.
 */
using BRARINIA.ZENRELIA.Data.Units;
using Debug = BRARINIA.ZENRELIA.Debug;
using Resources = BRARINIA.ZENRELIA.Resources;
using System;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Collections;
using Constants = BRARINIA.ZENRELIA.Constants;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Compiling;
using BRARINIA.ZENRELIA.IO;
using BRARINIA.ZENRELIA.Common;
using System.Diagnostics.Eventing.Reader;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using Newtonsoft.Json;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV3_1_EBLCloud : IDocumentSerializer
	{
		/// <summary>
		/// Builds a GenericEightInEightOut from a GENERIC block, copying NAME, ID, SEQUENCENUMBER
		/// and TEMPLATE and appending each nested input or output in file order. Every child reader
		/// consumes its own block, so this loop resumes on the line after that child's end.
		/// </summary>
		private LoopUnit ReadGeneric()
		{
			string NameFromFile = string.Empty;
			// Shared by ID and SEQUENCENUMBER; each key overwrites it before it is copied, so one
			// key's value never reaches the other property.
			uint numberFromFile = 0U;

			GenericEightInEightOut GLU = new GenericEightInEightOut();

			// The loop stops at a null or empty line or when CheckEnd matches GENERIC; any key not
			// tested below is read and dropped.
			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "GENERIC")); Line = NextLine())
			{
				if (Line[0] == "NAME")
				{
					Assign(ref NameFromFile, Line);
					GLU.Name = NameFromFile;
				}
				else if (Line[0] == "ID")
				{
					Assign(ref numberFromFile, Line);
					GLU.Id = numberFromFile;
				}
				else if (Line[0] == "SEQUENCENUMBER")
				{
					Assign(ref numberFromFile, Line);
					GLU.SequenceNumber = numberFromFile;
				}
				else if (Line[0] == "TEMPLATE")
				{
					Assign(ref NameFromFile, Line);
					GLU.TemplateName = NameFromFile;
				}
				else if (Line[0] == "START")
				{
					// Line[1] selects the kind of child; a START line with any other tag adds
					// nothing to the unit.
					if (Line[1] == "SUPINPUT")
					{
						SupervisedInput SI = new SupervisedInput();
						ReadSupervisedInput(SI, false);
						// Each child is linked both ways, with its Parent set to the unit and the
						// child appended to Items, which keeps the order of the file.
						SI.Parent = GLU;
						GLU.Items.Add(SI);
					}
					else if (Line[1] == "INPUT")
					{
						Input Input = new Input();
						ReadInput(Input, false);
						Input.Parent = GLU;
						GLU.Items.Add(Input);
					}
					else if (Line[1] == "RELAYOUTPUT")
					{
						RelayOutput RO = new RelayOutput();
						ReadOutput(RO);
						RO.Parent = GLU;
						GLU.Items.Add(RO);
					}
					else if (Line[1] == "SUPERVISEDVOLTAGEOUTPUT")
					{
						SupervisedVoltageOutput RO = new SupervisedVoltageOutput();
						ReadOutput(RO);
						RO.Parent = GLU;
						GLU.Items.Add(RO);
					}

				}
			}

			return GLU;
		}

		/// <summary>
		/// Reads a LOOPUNITS block, creating one unit for each START line whose tag is recognised.
		/// Dalrinor units are matched against the tag GetStartEndTag builds for their product id,
		/// and that same id is passed to a shared reader so one method serves several variants;
		/// every other kind uses a fixed literal tag.
		/// </summary>
		private void ReadLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, ILoop theLoop)
		{
			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "LOOPUNITS")); Line = NextLine())
			{
				if (Line[0] == "START")
				{
					LoopUnit LU = null;

					// For example, the plain LED unit, the class A LED unit and both isolator
					// variants all go through ReadDalrinorKeyLEDUnit, which receives the id that
					// tells them apart.
					if (Line[1] == GetStartEndTag((uint) eProductID.DALRINOR_KEY_LED_UNIT))
					{
						LU = ReadDalrinorKeyLEDUnit((uint) eProductID.DALRINOR_KEY_LED_UNIT);
					}
					else if (Line[1] == GetStartEndTag((uint) eProductID.DALRINOR_KEY_CLASSA_LED_UNIT))
					{
						LU = ReadDalrinorKeyLEDUnit((uint) eProductID.DALRINOR_KEY_CLASSA_LED_UNIT);
					}
					else if (Line[1] == GetStartEndTag((uint) eProductID.DALRINOR_KEY_CLASSA_LED_UNIT_SHORT_CIRCUIT_ISOLATOR))
					{
						LU = ReadDalrinorKeyLEDUnit((uint) eProductID.DALRINOR_KEY_CLASSA_LED_UNIT_SHORT_CIRCUIT_ISOLATOR);
					}
					else if (Line[1] == GetStartEndTag((uint) eProductID.DALRINOR_KEY_CLASSA_LED_UNIT_SHORT_CIRCUIT_ISOLATOR_2))
					{
						LU = ReadDalrinorKeyLEDUnit((uint) eProductID.DALRINOR_KEY_CLASSA_LED_UNIT_SHORT_CIRCUIT_ISOLATOR_2);
					}
					else if (Line[1] == GetStartEndTag((uint) eProductID.DALRINOR_KEY_MULTIPORT_UNIT))
					{
						LU = ReadDalrinorIOUnit((uint) eProductID.DALRINOR_KEY_MULTIPORT_UNIT);
					}
					else if (Line[1] == GetStartEndTag((uint) eProductID.DALRINOR_KEY_4_OUTPUT_UNIT))
					{
						LU = ReadDalrinorIOUnit((uint) eProductID.DALRINOR_KEY_4_OUTPUT_UNIT);
					}
					else if (Line[1] == GetStartEndTag((uint) eProductID.DALRINOR_KEY_2_INPUT_UNIT))
					{
						LU = ReadDalrinorIOUnit((uint) eProductID.DALRINOR_KEY_2_INPUT_UNIT);
					}
					else if (Line[1] == GetStartEndTag((uint) eProductID.DALRINOR_KEY_2_OUTPUT_UNIT))
					{
						LU = ReadDalrinorIOUnit((uint) eProductID.DALRINOR_KEY_2_OUTPUT_UNIT);
					}
					else if (Line[1] == "GENERIC")
					{
						LU = ReadGeneric();
					}

					// This chain is separate from the one above, so GENERIC and the Dalrinor tags
					// are matched in the first chain and then every tag is tested again here; a
					// tag known to neither chain leaves LU null and the block is skipped until its
					// own END line is reached.
					if (Line[1] == "EXITLIGHT")
					{
						LU = ReadExitLight();
					}
					else if (Line[1] == "VAD4480")
					{
						LU = ReadVAD4480();
					}
					else if (Line[1] == "4487")
					{
						LU = Read4487();
					}
					else if (Line[1] == "4479")
					{
						LU = Read4479();
					}
					else if (Line[1] == "VAD4482")
					{
						LU = ReadVAD4482();
					}
					else if (Line[1] == "IO4460")
					{
						LU = ReadIOUnit4460();
					}
					else if (Line[1] == "SU14471")
					{
						LU = ReadSU14471();
					}
					else if (Line[1] == "CODETECTOR")
					{
						LU = ReadCODetector();
					}
					else if (Line[1] == "AAFC")
					{
						LU = ReadAAFC();
					}
					else if (Line[1] == "WAAFC")
					{
						LU = ReadWirelessAAFC();
					}
					else if (Line[1] == "OPT4301")
					{
						LU = ReadOPT4301();
					}
					else if (Line[1] == "AMD4400")
					{
						LU = ReadAMD4400();
					}
					else if (Line[1] == "AMD4400i")
					{
						LU = ReadAMD4400i();
					}
					else if (Line[1] == "OPT4401")
					{
						LU = ReadOPT4401();
					}
					else if (Line[1] == "OPT4401i")
					{
						LU = ReadOPT4401i();
					}
					else if (Line[1] == "ADB2330")
					{
						LU = ReadADB2330();
					}
					else if (Line[1] == "ION2300")
					{
						LU = ReadION2300();
					}
					else if (Line[1] == "OPT2304")
					{
						LU = ReadOPT2304();
					}
					else if (Line[1] == "AHD3308")
					{
						LU = ReadAHD3308();
					}
					else if (Line[1] == "AHD2340_2341")
					{
						LU = ReadAHD2340_2341();
					}
					else if (Line[1] == "AMD4300")
					{
						LU = ReadAMD4300();
					}
					else if (Line[1] == "MCP3333")
					{
						LU = ReadMCP3333();
					}

					else if (Line[1] == "MCP2333")
					{
						LU = ReadMCP2333();
					}
				    else if (Line[1] == "MCP4333")
				    {
				        LU = ReadMCP4333();
				    }
                    			else if (Line[1] == "ZI12821")
					{
						LU = ReadZI12821();
					}
					else if (Line[1] == "SCI4370")
					{
						LU = ReadSCI4370();
					}
					else if (Line[1] == "SCI4415")
					{
						LU = ReadSCI4415();
					}
					else if (Line[1] == "DALRINOR1204")
					{
						LU = ReadDalrinor1204();
					}
					else if (Line[1] == "EPS3366")
					{
						LU = ReadEPS3366();
					}
					else if (Line[1] == "EPS4466")
					{
						LU = ReadEPS4466();
					}
					else if (Line[1] == "SU23364")
					{
						LU = ReadSU23364();
					}
					else if (Line[1] == "SU24464")
					{
						LU = ReadSU24464();
					}
					else if (Line[1] == "ASI3377")
					{
						LU = ReadASI3377();
					}
					else if (Line[1] == "ASI4477")
					{
						LU = ReadASI4477();
					}
					else if (Line[1] == "ASB3378")
					{
						LU = ReadASB3378();
					}
					else if (Line[1] == "ASB3379")
					{
						LU = ReadASB3379();
					}
					else if (Line[1] == "MIO3361")
					{
						LU = ReadMIO3361();
					}
					else if (Line[1] == "IO4462")
					{
						LU = ReadIO4462();
					}
					else if (Line[1] == "MIO4461")
					{
						LU = ReadMIO4461();
					}
					else if (Line[1] == "MIO3361FORFANCONTROL")
					{
						LU = ReadMIO3361ForFanControl();
					}
					else if (Line[1] == "MIO4461FORFANCONTROL")
					{
						LU = ReadMIO4461ForFanControl();
					}
					else if (Line[1] == "AB4380")
					{
						LU = ReadAddressableBeacon4380();
					}
					else if (Line[1] == "VAD4381")
					{
						LU = ReadVisualAlarmDevice4381();
					}
					else if (Line[1] == "LI4383")
					{
						LU = ReadEnhancedLightIndicator4383();
					}
					else if (Line[1] == "VAD4483")
					{
						LU = ReadVAD4483();
					}
					else if (Line[1] == "LI4418")
					{
						LU = ReadLI4418();
					}
					else if (Line[1] == "4601")
					{
						LU = Read4601();
					}
					else if (Line[1] == "4610")
					{
						LU = Read4610();
					}
					else if (Line[1] == "4614")
					{
						LU = Read4614();
					}
					else if (Line[1] == "ASPECTLAZEER")
					{
						LU = ReadAspectLazeer();
					}
					else if (Line[1] == "ASPECTNITROGRIZZLE")
					{
						LU = ReadAspectNitroGrizzle();
					}
					else if (Line[1] == "REPEATER4585")
					{
						// Only the repeater reader receives the loop, because it sets its own
						// Parent before reading and then reads a nested loop of its own.
						LU = ReadRepeater4585(theLoop);
					}
					// Units are not put into a collection here; each is parented to theLoop and
					// handed to _Doc.AddSerializing together with this serializer.
					if (LU != null)
					{
						LU.Parent = (EBLObject) theLoop;
						_Doc.AddSerializing(this, LU);
					}
				}
			}

		}

		/// <summary>
		/// Reads a REPEATER4585 block into a new Repeater4585 that is created with _Doc and already
		/// parented to loop. The repeater is itself the ILoop passed to ReadLoop, so a START LOOP
		/// inside it fills the repeater's consumption values and units, recursing into
		/// ReadLoopUnits with the repeater as parent; NAME and ID lines inside that nested LOOP
		/// block overwrite the values set here.
		/// </summary>
		private LoopUnit ReadRepeater4585(ILoop loop)
		{
			string Name = string.Empty;
			uint ID = 0U;

			Repeater4585 Repeater = new Repeater4585(_Doc) {Parent = (EBLObject) loop};

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "REPEATER4585")); Line = NextLine())
			{
				if (Line[0] == "NAME")
				{
					Assign(ref Name, Line);
					Repeater.Name = Name;
				}
				else if (Line[0] == "ID")
				{
					Assign(ref ID, Line);
					Repeater.Id = ID;
				}
				else if (Line[0] == "SEQUENCENUMBER")
				{
					Assign(ref ID, Line);
				}
				else if (Line[0] == "SERIAL")
				{
					// The Name variable is reused as scratch text for the serial; Repeater.Name
					// keeps the value it was given earlier, and the serial text is parsed by
					// FromSaveString.
					Assign(ref Name, Line);
					Repeater.SerialNumber.FromSaveString(Name);
				}
				else if (Line[0] == "SUBLOOPNUMBER")
				{
					Assign(ref ID, Line);
					Repeater.SubLoopNumber = ID;
				}
				else if (Line[0] == "START" && Line[1] == "LOOP")
				{
					ReadLoop(Repeater);
				}
			}

			return Repeater;
		}

		/// <summary>
		/// Writes one LOOP block using the keys ReadLoop accepts, with property lines one tab
		/// deeper than the START and END lines. Name, id, disable flag and both manual-consumption
		/// values are always written; the cable and feeder values and the 2218 and 4418 counts
		/// appear only when they differ from a default, so on reading an omitted key leaves the
		/// Consumption property as it already was.
		/// </summary>
		private void WriteLoop(ILoop L, string Indent)
		{
			WL(Indent + "START LOOP");
			WL(Indent + "\tNAME " + L.Name);
			WL(Indent + "\tID " + L.Id.ToString());
			WL(Indent + "\tDISABLE " + L.DisableAtStartup.ToString());
			WL(Indent + "\tUSEMANUALMAXCONSUMPTION " + L.Consumption.UseManualTotalMaxConsumption.ToString());
			WL(Indent + "\tMANUALMAXCONSUMPTION " + L.Consumption.ManualTotalMaxConsumption.ToString());

			// Exactly 24.5 is omitted; any other value, such as 30, produces "CRESISTANCE 30". The
			// test is exact float equality, so 24.50001 is still written.
			if (L.Consumption.CableResistance != 24.5f)
			{
				WL(Indent + "\tCRESISTANCE " + L.Consumption.CableResistance.ToString());
			}

			// Lengths and counts are written only when greater than zero, so a zero never appears
			// in the file.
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

			if (L.Consumption.NumberOf2218 > 0)
			{
				WL(Indent + "\tNUMBEROF2218 " + L.Consumption.NumberOf2218.ToString());
			}

			if (L.Consumption.NumberOf4418 > 0)
			{
				WL(Indent + "\tNUMBEROF4418 " + L.Consumption.NumberOf4418.ToString());
			}

			// Units follow every scalar key and sit one level deeper inside the LOOP block.
			WriteLoopUnits(L.LoopUnits, Indent + "\t");
			WL(Indent + "END LOOP");
		}

		/// <summary>
		/// Writes every loop in collection order; ReadLoops depends on that order because it
		/// matches blocks to loops by position.
		/// </summary>
		private void WriteLoops(EBLObjectCollection<Loop> Loops, string Indent)
		{
			WL(Indent + "START LOOPS");

			foreach (Loop L in Loops)
			{
				WriteLoop(L, Indent + "\t");
			}

			WL(Indent + "END LOOPS");
		}

		/// <summary>
		/// An IOM block carries only the loop's name, id and matrix boards, keeping the matrix data
		/// apart from the LOOPS section.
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
		/// One IOM per loop, in the same order as WriteLoops, so ReadIOMS can pair blocks with
		/// loops by position.
		/// </summary>
		private void WriteIOMS(EBLObjectCollection<Loop> Loops, string Indent)
		{

			WL(Indent + "START IOMS");

			foreach (Loop L in Loops)
			{
				WriteIOM(L, Indent + "\t");
			}

			WL(Indent + "END IOMS");
		}

		/// <summary>
		/// Fills an existing loop in place from a LOOP block and creates no loop object. Typed
		/// scratch variables carry each parsed value from Assign to its property, and a START
		/// LOOPUNITS line hands the stream to ReadLoopUnits with this loop as the parent.
		/// </summary>
		private void ReadLoop(ILoop L)
		{
			string StringFromFile = string.Empty;
			uint numberFromFile = 0U;
			bool boolFromFile = false;
			float floatFromFile = 0;

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "LOOP")); Line = NextLine())
			{
				if (Line[0] == "NAME")
				{
					Assign(ref StringFromFile, Line);
					L.Name = StringFromFile;
				}
				else if (Line[0] == "ID")
				{
					Assign(ref numberFromFile, Line);
					L.Id = numberFromFile;
				}
				else if (Line[0] == "DISABLE")
				{
					Assign(ref boolFromFile, Line);
					L.DisableAtStartup = boolFromFile;
				}
				else if (Line[0] == "USEMANUALMAXCONSUMPTION")
				{
					Assign(ref boolFromFile, Line);
					L.Consumption.UseManualTotalMaxConsumption = boolFromFile;
				}
				else if (Line[0] == "MANUALMAXCONSUMPTION")
				{
					// The manual maximum, the feeder length and both counts are read as uint,
					// while resistances and cable lengths are read as float, matching how
					// WriteLoop formats them.
					Assign(ref numberFromFile, Line);
					L.Consumption.ManualTotalMaxConsumption = numberFromFile;
				}
				else if (Line[0] == "CRESISTANCE")
				{
					Assign(ref floatFromFile, Line);
					L.Consumption.CableResistance = floatFromFile;
				}
				else if (Line[0] == "CLENGTHUPPER")
				{
					Assign(ref floatFromFile, Line);
					L.Consumption.CableLengthUpperValue = floatFromFile;
				}
				else if (Line[0] == "CLENGTHLOWER")
				{
					Assign(ref floatFromFile, Line);
					L.Consumption.CableLengthLowerValue = floatFromFile;
				}
				else if (Line[0] == "FLINERESISTANCE")
				{
					Assign(ref floatFromFile, Line);
					L.Consumption.FeederLineResistance = floatFromFile;
				}
				else if (Line[0] == "FLINELENGTH")
				{
					Assign(ref numberFromFile, Line);
					L.Consumption.FeederLineLength = numberFromFile;
				}
				else if (Line[0] == "NUMBEROF2218")
				{
					Assign(ref numberFromFile, Line);
					L.Consumption.NumberOf2218 = numberFromFile;
				}
				else if (Line[0] == "NUMBEROF4418")
				{
					Assign(ref numberFromFile, Line);
					L.Consumption.NumberOf4418 = numberFromFile;
				}
				else if (Line[0] == "START" && Line[1] == "LOOPUNITS")
				{
					ReadLoopUnits(L.LoopUnits, L);
				}
			}
		}

		/// <summary>
		/// Each line returned inside the LOOPS block is taken as the start of the next loop without
		/// inspecting it: ReadLoop consumes up to that loop's end line, so the next NextLine gives
		/// the following START LOOP or the LOOPS end. With three blocks, Loops[0], Loops[1] and
		/// Loops[2] are filled in turn, so Loops must already hold at least as many entries as the
		/// file has blocks.
		/// </summary>
		private void ReadLoops(EBLObjectCollection<Loop> Loops)
		{
			int LoopCount = 0;

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "LOOPS")); Line = NextLine())
			{
				ReadLoop(Loops[LoopCount++]);
			}
		}

		/// <summary>
		/// Fills an existing loop's name, id and IO matrix boards from one IOM block; the matrix
		/// boards reader receives the loop as their parent.
		/// </summary>
		private void ReadIOM(ILoop L)
		{
			string StringFromFile = string.Empty;
			uint numberFromFile = 0U;

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "IOM")); Line = NextLine())
			{
				if (Line[0] == "NAME")
				{
					Assign(ref StringFromFile, Line);
					L.Name = StringFromFile;
				}
				else if (Line[0] == "ID")
				{
					Assign(ref numberFromFile, Line);
					L.Id = numberFromFile;
				}
				else if (Line[0] == "START" && Line[1] == "IOMATRIXBOARDS")
				{
					ReadIOMatrixBoards(L.IOMatrixBoards, L);
				}
			}
		}

		/// <summary>
		/// Pairs IOM blocks with loops by position in the same way ReadLoops does, so the first IOM
		/// block updates Loops[0].
		/// </summary>
		private void ReadIOMS(EBLObjectCollection<Loop> Loops)
		{
			int LoopCount = 0;

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "IOMS")); Line = NextLine())
			{
				ReadIOM(Loops[LoopCount++]);
			}
		}

		/// <summary>
		/// TYPE is parsed with Enum.Parse, which is case-sensitive and throws ArgumentException for
		/// a name that is not an eDETLineType member. A ZAP block creates a new ZoneLineAlarmPoint
		/// parented to this line; without one, DETAlarmPoint stays as the DETLine constructor left
		/// it.
		/// </summary>
		private DETLine ReadDETLine()
		{
			DETLine DL = new DETLine();

			bool BoolTemp = false;

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "DETLINE")); Line = NextLine())
			{
				if (Line[0] == "TYPE")
				{
					DL.LineType = (eDETLineType)Enum.Parse(typeof(eDETLineType), Line[1]);
				}
				else if (Line[0] == "ALARMWHENSHORTCIRCUIT")
				{
					Assign(ref BoolTemp, Line);
					DL.AlarmWhenShortCircuit = BoolTemp;
				}
				else if (Line[0] == "START" && Line[1] == "ZAP")
				{
					DL.DETAlarmPoint = new ZoneLineAlarmPoint() {Parent = DL};
					this.ReadZoneLineAlarmPoint(DL.DETAlarmPoint);
				}
			}
			return DL;
		}

		/// <summary>
		/// The alarm point is written only when the type is not Undefined, so an Undefined line is
		/// saved without a ZAP block and reads back without creating one.
		/// </summary>
		private void WriteDETLine(DETLine D, string Indent)
		{
			WL(Indent + "START DETLINE");
			WL(Indent + "\tTYPE " + D.LineType.ToString());
			WL(Indent + "\tALARMWHENSHORTCIRCUIT " + D.AlarmWhenShortCircuit.ToString());
			if (D.LineType != eDETLineType.Undefined)
			{
				this.WriteZoneLineAlarmPoint(D.DETAlarmPoint, Indent + "\t");
			}
			WL(Indent + "END DETLINE");
		}

		private DET4580 ReadDET4580()
		{
			// Every expansion board constructor receives _CurrentControlUnit, so it must be set
			// before this section is read.
			DET4580 D = new DET4580(string.Empty, 0, _CurrentControlUnit);
			string NameFromFile = string.Empty;
			uint numberFromFile = 0U;

			int DetLineCount = 0;

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "DET4580")); Line = NextLine())
			{
				if (Line[0] == "NAME")
				{
					Assign(ref NameFromFile, Line);
					D.Name = NameFromFile;
				}
				else if (Line[0] == "ID")
				{
					Assign(ref numberFromFile, Line);
					D.Id = numberFromFile;
				}
				else if (Line[0] == "START" && Line[1] == "DETLINE")
				{
					D.DETLines[DetLineCount] = ReadDETLine();
					D.DETLines[DetLineCount].Id = (uint) DetLineCount;
					D.DETLines[DetLineCount].Parent = D;

					if (D.DETLines[DetLineCount].DETAlarmPoint != null)
					{
						D.DETLines[DetLineCount].DETAlarmPoint.Parent = D.DETLines[DetLineCount];
					}

					DetLineCount++;
				}
			}
			return D;
		}

		/// <summary>
		/// Every entry of DETLines is written in index order, which is the order ReadDET4580 uses
		/// to rebuild the ids.
		/// </summary>
		private void WriteDET4580(DET4580 D, string Indent)
		{
			WL(Indent + "START DET4580");
			WL(Indent + "\tNAME " + D.Name);
			WL(Indent + "\tID " + D.Id.ToString());

			foreach (DETLine Line in D.DETLines)
			{
				this.WriteDETLine(Line, Indent + "\t");
			}

			WL(Indent + "END DET4580");
		}

		private RE4581 ReadRE4581()
		{
			RE4581 R = new RE4581(string.Empty, 0, _CurrentControlUnit);
			string NameFromFile = string.Empty;
			uint numberFromFile = 0U;

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "RE4581")); Line = NextLine())
			{
				if (Line[0] == "NAME")
				{
					Assign(ref NameFromFile, Line);
					R.Name = NameFromFile;
				}
				else if (Line[0] == "ID")
				{
					Assign(ref numberFromFile, Line);
					R.Id = numberFromFile;
				}
				else if (Line[0] == "START" && Line[1] == "OUTPUTS")
				{
					// CreateOutputs runs before ReadOutputs so the outputs exist to be filled; if
					// the block has no OUTPUTS section it is never called.
					R.CreateOutputs();
					ReadOutputs(R.Outputs);
				}
			}
			return R;
		}

		private void WriteRE4581(RE4581 R, string Indent)
		{
			WL(Indent + "START RE4581");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id.ToString());
			WriteOutputs(R.Outputs, Indent + "\t");
			WL(Indent + "END RE4581");
		}

		private GFBP4583 ReadGFBP4583()
		{
			GFBP4583 R = new GFBP4583(string.Empty, 0, _CurrentControlUnit);
			string NameFromFile = string.Empty;
			uint numberFromFile = 0U;

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "GFBP4583")); Line = NextLine())
			{
				if (Line[0] == "NAME")
				{
					Assign(ref NameFromFile, Line);
					R.Name = NameFromFile;
				}
				else if (Line[0] == "ID")
				{
					Assign(ref numberFromFile, Line);
					R.Id = numberFromFile;
				}
				else if (Line[0] == "START" && Line[1] == "INPUTS")
				{
					// Inputs and outputs are each created only when their section appears, and
					// ReadInputs gets true here, whereas the 9908 reader passes false.
					R.CreateInputs();
					ReadInputs(R.Inputs, true);
				}
				else if (Line[0] == "START" && Line[1] == "OUTPUTS")
				{
					R.CreateOutputs();
					ReadOutputs(R.Outputs);
				}
			}
			return R;
		}

		private void WriteGFBP4583(GFBP4583 R, string Indent)
		{
			WL(Indent + "START GFBP4583");
			WL(Indent + "\tNAME " + R.Name);
			WL(Indent + "\tID " + R.Id.ToString());
			WriteInputs(R.Inputs, Indent + "\t");
			WriteOutputs(R.Outputs, Indent + "\t");
			WL(Indent + "END GFBP4583");
		}

		/// <summary>
		/// Creates DET4580, RE4581 and GFBP4583 boards from their START tags, sets each board's
		/// Parent to the current control unit's ExpansionBoards and registers it with _Doc through
		/// AddSerializing; any other tag creates nothing.
		/// </summary>
		private void ReadExpansionBoards()
		{

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "EXPANSIONBOARDS")); Line = NextLine())
			{
				if (Line[0] == "START")
				{
					if (Line[1] == "DET4580")
					{
						EBLObject LU = ReadDET4580();
						LU.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, LU);
					}
					else if (Line[1] == "RE4581")
					{
						EBLObject LU = ReadRE4581();
						LU.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, LU);
					}
					else if (Line[1] == "GFBP4583")
					{
						EBLObject LU = ReadGFBP4583();
						LU.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, LU);
					}
				}
			}
		}

		/// <summary>
		/// Boards are written by runtime type; a board that is none of the three kinds is left out,
		/// matching the tags ReadExpansionBoards understands.
		/// </summary>
		private void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
		{
			WL(Indent + "START EXPANSIONBOARDS");

			foreach (ExpansionBoard Board in Boards)
			{
				if (Board is DET4580)
				{
					WriteDET4580(Board as DET4580, Indent + "\t");
				}
				else if (Board is RE4581)
				{
					WriteRE4581(Board as RE4581, Indent + "\t");
				}
				else if (Board is GFBP4583)
				{
					WriteGFBP4583(Board as GFBP4583, Indent + "\t");
				}
			}

			WL(Indent + "END EXPANSIONBOARDS");
		}

		/// <summary>
		/// A null entry writes nothing. Outputs are written before inputs, and Read9908 accepts the
		/// two sections in either order.
		/// </summary>
		private void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
		{
			if (LU != null)
			{
				WL(Indent + "START 9908");
				WL(Indent + "\tID " + LU.Id.ToString());
				WL(Indent + "\tNAME " + LU.Name);
				WriteOutputs(LU.GetOutputs(), Indent + "\t");
				WriteInputs(LU.GetInputs(), Indent + "\t");
				WL(Indent + "END 9908");
			}
		}

		/// <summary>
		/// The unit is built with a null argument, and its outputs and inputs are read in place
		/// into the collections that GetOutputs and GetInputs return, in whichever order their
		/// sections appear.
		/// </summary>
		private EightOutputsEightInputs9908 Read9908()
		{
			string StringFromFile = string.Empty;
			uint numberFromFile = 0U;

			EightOutputsEightInputs9908 LU = new EightOutputsEightInputs9908(null);

			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "9908")); Line = NextLine())
			{
				if (Line[0] == "NAME")
				{
					Assign(ref StringFromFile, Line);
					LU.Name = StringFromFile;
				}
				else if (Line[0] == "ID")
				{
					Assign(ref numberFromFile, Line);
					LU.Id = numberFromFile;
				}
				else if (Line[0] == "START")
				{
					if (Line[1] == "OUTPUTS")
					{
						ReadOutputs(LU.GetOutputs());
					}
					else if (Line[1] == "INPUTS")
					{
						ReadInputs(LU.GetInputs(), false);
					}
				}
			}

			return LU;
		}

		private void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
		{
			WL(Indent + "START COLLECTION9908");
			foreach (EightOutputsEightInputs9908 LU in C.Items)
			{
				Write9908Unit(LU, Indent + "\t");
			}
			WL(Indent + "END COLLECTION9908");
		}

		/// <summary>
		/// Each 9908 unit read is attached to the current control unit by setting its Parent.
		/// </summary>
		private void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
		{
			for (string[] Line = (NextLine()); ((Line != null) && (Line.Length > 0) && !CheckEnd(Line, "COLLECTION9908")); Line = NextLine())
			{
				if (Line[0] == "START" && Line[1] == "9908")
				{
					Read9908().Parent = _CurrentControlUnit;
				}
			}
		}

		/// <summary>
		/// Writes a CONTROLUNITS line with one digit for each control-unit number from 0 to
		/// MaxNumberOfControlUnits - 1: 1 where FindControlUnit returns a unit and 0 where it
		/// returns null. With a maximum of 4 and units 0 and 2 present, the line reads
		/// "CONTROLUNITS 1010" after its leading tab. The digits follow one another without
		/// separators, and the closing WL() ends the line.
		/// </summary>
		private void WriteExistingControlUnits()
		{
			W("\tCONTROLUNITS ");

			for (uint NumberOfExistingControlUnits = 0u;
				 NumberOfExistingControlUnits < _Doc.Constants.MaxNumberOfControlUnits;
				 NumberOfExistingControlUnits++)
			{
				if (_Doc.FindControlUnit(NumberOfExistingControlUnits) == null)
				{
					W('0');
				}
				else
				{
					W('1');
				}
			}

			WL();
		}

	}
}
