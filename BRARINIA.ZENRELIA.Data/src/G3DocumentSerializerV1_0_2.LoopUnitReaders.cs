/*
 * Converts loop units to and from the line-based text format. WriteLoopUnits writes a START
 * LOOPUNITS / END LOOPUNITS block, and each ReadXxx method builds one unit of a fixed concrete
 * type from the rows that follow. Every reader pulls rows from NextLine and branches on the first
 * field. It stops at end of input, at a row with no fields, or at its own end marker as recognised
 * by CheckEnd. NAME and ID are read the same way in all of them. A START row hands the same row
 * stream to ReadAlarmPoints, ReadOutputs, ReadInputs or an algorithm-data reader, which read
 * further rows before the outer loop continues, and rows whose key a reader does not test are
 * passed over.
 */
namespace BRARINIA.ZENRELIA.Data
{
	using BRARINIA.ZENRELIA.Collections;
	using BRARINIA.ZENRELIA.Common;
	using Constants = BRARINIA.ZENRELIA.Constants;
	using BRARINIA.ZENRELIA.Data.Units;
	using Debug = BRARINIA.ZENRELIA.Debug;
	using BRARINIA.ZENRELIA.IO;
	using Resources = BRARINIA.ZENRELIA.Resources;
	using BRARINIA.ZENRELIA.Tasks;
	using BRARINIA.ZENRELIA.Types;
	using BRARINIA.ZENRELIA.UnicodeCharacterTable;
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// This is the serializer for Graphical ZENRELIA document format version 1.0.2.
	/// </summary>
	public partial class G3DocumentSerializerV1_0_2 : IDocumentSerializer
	{
		/// <summary>
		/// Each unit is written one tab deeper than Indent, so the nesting in the text follows the
		/// call depth. An empty collection still produces both marker lines.
		/// </summary>
		void WriteLoopUnits(EBLObjectCollection<LoopUnit> LoopUnits, string Indent)
		{
			_SW.WriteLine(Indent + "START LOOPUNITS");
			// Units are written in the order the collection enumerates them.
			foreach(LoopUnit LoopUnit in LoopUnits)
				WriteLoopUnit(LoopUnit, Indent + '\t');
			_SW.WriteLine(Indent + "END LOOPUNITS");	
		}

		LoopUnit Read4601()
		{
			string Name = string.Empty;
			uint Id = 0;
			LoopUnit LU = new WirelessPhotoelectricSmokeDetector4601();

			// The loop has three exits: NextLine returns null, a row has no fields, or CheckEnd
			// matches END4601. Every reader below uses the same three exits with its own marker,
			// so a unit whose marker is absent takes rows up to the next empty row or the end of
			// input.
			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END4601"); Row = NextLine())
			{
				// Only the first field selects a branch. A repeated key overwrites the earlier
				// value, so the last NAME or ID row wins. Assign fills a local, which is then
				// copied onto the unit.
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					// A START row is read at its second field without a length check, so it must
					// name a section. For a START row naming any other section, the rows inside
					// are then matched against this reader's keys like ordinary rows.
					if(Row[1] == "ALARMPOINTS")
					{ 
						ReadAlarmPoints(LU.GetAlarmPoints());
						// The parent link is set after ReadAlarmPoints returns, on every point in
						// the unit's collection, so points added during reading refer back to this
						// unit.
						foreach(AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
				}
			}
			return LU;
		}

		LoopUnit Read4610()
		{
			string Name = string.Empty;
			uint Id = 0;
			// This unit takes only NAME and ID; START rows are not treated as sections here.
			LoopUnit LU = new AddressableBaseStationForWirelessUnits4610();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END4610"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
			}
			return LU;
		}

		LoopUnit ReadOPT4301()
		{
			string Name = string.Empty;
			uint Id = 0;
			// Declared as OPT4301 rather than LoopUnit, so AlgorithmData is reachable without a
			// cast.
			OPT4301 LU = new OPT4301();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDOPT4301"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					// For ALGORITHMDATALIST, the reader gets a one-element array holding the
					// unit's own AlgorithmData object. Changes made to that object reach the unit,
					// but an object stored into the array slot instead would not. The trailing
					// integers 0 and 2 are passed through as they stand.
					if(Row[1] == "ALARMPOINTS")
					{ 
						ReadAlarmPoints(LU.GetAlarmPoints());
						foreach(AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
					else if(Row[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new AlgorithmData[]{LU.AlgorithmData}, 0, 2);
				}
			}
			return LU;
		}

		LoopUnit ReadAHD3308()
		{
			string Name = string.Empty;
			uint Id = 0;
			AHD3308 LU = new AHD3308();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDAHD3308"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					// Same section handling as OPT4301, except the algorithm-data reader receives
					// 1 and 3 as its trailing integers.
					if(Row[1] == "ALARMPOINTS")
					{ 
						ReadAlarmPoints(LU.GetAlarmPoints());
						foreach(AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
					else if(Row[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataList(new AlgorithmData[]{LU.AlgorithmData}, 1, 3);
				}
			}
			return LU;
		}

		LoopUnit ReadAAFC()
		{
			string Name = string.Empty;
			// Value serves both the ID and the AAFZONE row. Each branch copies it out at once, so
			// one key's value never carries over to the other.
			uint Value = 0;
			LoopUnit LU = new AlarmAcknowledgeFacilityControl();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDAAFC"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Value, Row);
					LU.Id = Value;
				}
				else if(Row[0] == "AAFZONE")
				{ 
					Assign(ref Value, Row);
					((AlarmAcknowledgeFacilityControl) LU).AAFCZone = Value;
				}
				else if(Row[0] == "START" && Row[1] == "ZONEADDRESSES")
				{ 
					// ZONEADDRESSES is read as exactly five zone/address pairs, one number per
					// row, zone first. For example, rows "3" then "17" give ZoneAddresses[0].Zone
					// = 3 and ZoneAddresses[0].Address = 17. These rows bypass CheckEnd, so
					// whatever row follows the tenth number goes to the outer loop like any other.
					// uint.Parse throws on a field that is not an unsigned integer in range, which
					// ends the read.
					for(int i = 0; i < 5; ++i)
					{ 
						Row = NextLine();
						((AlarmAcknowledgeFacilityControl) LU).ZoneAddresses[i].Zone = uint.Parse(Row[0]);
						Row = NextLine();
						((AlarmAcknowledgeFacilityControl) LU).ZoneAddresses[i].Address = uint.Parse(Row[0]);
					}
				}
			}
			return LU;
		}

		LoopUnit ReadAMD4300()
		{
			string Name = string.Empty;
			uint Id = 0;
			AMD4300 LU = new AMD4300();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDAMD4300"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "FUNCTIONALITY")
				{ 
					// FUNCTIONALITY is read straight into the field through ref. Its value is
					// passed to the multi-sensor reader when ALGORITHMDATALIST is met, so it
					// counts only if it comes first; otherwise the field's value at that moment is
					// used.
					Assign(ref LU.Functionality, Row);
				}
				else if(Row[0] == "START")
				{ 
					// The smoke and heat algorithm objects travel together in one array to
					// ReadAlgorithmDataListForMultiSensor. As with the single-sensor readers, only
					// changes to the objects themselves reach the unit.
					if(Row[1] == "ALARMPOINTS")
					{ 
						ReadAlarmPoints(LU.GetAlarmPoints());
						foreach(AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
					else if(Row[1] == "ALGORITHMDATALIST")
						ReadAlgorithmDataListForMultiSensor(new AlgorithmData[]{LU.SmokeAlgorithmData, LU.HeatAlgorithmData}, LU.Functionality);
				}
			}
			return LU;
		}

		LoopUnit ReadMCP3333()
		{
			string Name = string.Empty;
			uint Id = 0;
			LoopUnit LU = new MCP3333();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDMCP3333"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START" && Row[1] == "ALARMPOINTS")
				{ 
					ReadAlarmPoints(LU.GetAlarmPoints());
					foreach(AlarmPoint AP in LU.GetAlarmPoints())
					{ 
						AP.Parent = LU;
						// Each point's disable time channel is set after ReadAlarmPoints, so it
						// replaces anything the reader assigned. InternalTimeChannels must hold at
						// least one entry by the time this row is met.
						AP.DisableTimeChannel = _Doc.InternalTimeChannels[0];
					}
				}
			}
			return LU;
		}

		LoopUnit ReadZI12821()
		{
			string Name = string.Empty;
			uint Id = 0;

			LoopUnit LU = new ZI12821();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDZI12821"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START" && Row[1] == "ALARMPOINTS")
				{ 
					ReadAlarmPoints(LU.GetAlarmPoints());
					foreach(AlarmPoint AP in LU.GetAlarmPoints())
						AP.Parent = LU;
				}
			}
			return LU;
		}

		LoopUnit ReadSCI4370()
		{
			string Name = string.Empty;
			uint Id = 0;

			SCI4370 LU = new SCI4370();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDSCI4370"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "SEQUENCENUMBER")
				{ 
					// SEQUENCENUMBER reuses the Id local, but LU.Id was already copied. For
					// example, ID 5 followed by SEQUENCENUMBER 9 leaves Id 5 and SequenceNumber 9.
					Assign(ref Id, Row);
					LU.SequenceNumber = Id;
				}
			}
			return LU;
		}

		LoopUnit ReadEPS3366()
		{
			string Name = string.Empty;
			uint Id = 0;
			LoopUnit LU = new EPS3366();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDEPS3366"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
			}
			return LU;
		}

		LoopUnit ReadSU23364()
		{
			string Name = string.Empty;
			uint Id = 0;

			SU23364 LU = new SU23364();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDSU23364"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "FDC")
				{ 
					// FDC is assigned straight into the FireDoorClosing field through ref, with no
					// local in between.
					Assign(ref LU.FireDoorClosing, Row);
				}
				else if(Row[0] == "START" && Row[1] == "OUTPUTS")
				{ 
					ReadOutputs(LU.GetOutputs());
				}
			}
			return LU;
		}

		LoopUnit ReadASI3377()
		{
			string Name = string.Empty;
			uint Id = 0;

			ASI3377 LU = new ASI3377();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDASI3377"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "HIGHPRIORITYSOUNDTYPE")
				{ 
					// Enum.Parse takes the second field and matches names case-sensitively. It
					// also accepts a numeric string, even one that names no defined member, and
					// throws ArgumentException for an unknown name, which ends the read.
					LU.HighPrioritySoundType = (eSoundType) System.Enum.Parse(typeof(eSoundType), Row[1]);
				}
				else if(Row[0] == "LOWPRIORITYSOUNDTYPE")
				{ 
					LU.LowPrioritySoundType = (eSoundType) System.Enum.Parse(typeof(eSoundType), Row[1]);
				}
				else if(Row[0] == "MEDPRIORITYSOUNDTYPE")
				{ 
					LU.MediumPrioritySoundType = (eSoundType) System.Enum.Parse(typeof(eSoundType), Row[1]);
				}
				else if(Row[0] == "START" && Row[1] == "OUTPUTS")
				{ 
					ReadOutputs(LU.GetOutputs());
				}
			}
			return LU;
		}

		LoopUnit ReadASB3378()
		{
			string Name = string.Empty;
			uint Id = 0;

			// The sound-type rows are parsed the same way as in ReadASI3377, but the properties
			// are reached through a cast to SounderOrSiren.
			ASB3378 LU = new ASB3378();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDASB3378"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "HIGHPRIORITYSOUNDTYPE")
				{ 
					((SounderOrSiren) LU).HighPrioritySoundType = (eSoundType) System.Enum.Parse(typeof(eSoundType), Row[1]);
				}
				else if(Row[0] == "LOWPRIORITYSOUNDTYPE")
				{ 
					((SounderOrSiren) LU).LowPrioritySoundType = (eSoundType) System.Enum.Parse(typeof(eSoundType), Row[1]);
				}
				else if(Row[0] == "MEDPRIORITYSOUNDTYPE")
				{ 
					((SounderOrSiren) LU).MediumPrioritySoundType = (eSoundType) System.Enum.Parse(typeof(eSoundType), Row[1]);
				}
				else if(Row[0] == "START" && Row[1] == "OUTPUTS")
				{ 
					ReadOutputs(LU.GetOutputs());
				}
			}
			return LU;
		}

		LoopUnit ReadMIO3361()
		{
			string Name = string.Empty;
			uint Id = 0;
			bool Value = false;

			MIO3361 LU = new MIO3361();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDMIO3361"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "ALARMWHENSHORTCIRCUIT1")
				{ 
					// One bool serves both short-circuit keys, and each key writes only its own
					// index, 0 or 1. A key that never appears leaves that array entry unchanged.
					Assign(ref Value, Row);
					LU.AlarmAtShortCircuit[0] = Value;
				}
				else if(Row[0] == "ALARMWHENSHORTCIRCUIT2")
				{ 
					Assign(ref Value, Row);
					LU.AlarmAtShortCircuit[1] = Value;
				}
				else if(Row[0] == "START")
				{ 
					// Inputs are read with false as ReadInputs' second argument, as in every other
					// reader here that takes inputs.
					if(Row[1] == "OUTPUTS")
						ReadOutputs(LU.GetOutputs());
					else if(Row[1] == "INPUTS")
						ReadInputs(LU.GetInputs(), false);
				}
			}
			return LU;
		}

		LoopUnit ReadMIO3361ForFanControl()
		{
			string Name = string.Empty;
			bool Value = false;
			uint Id = 0;

			MIO3361ForFanControl LU = new MIO3361ForFanControl();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDMIO3361FORFANCONTROL"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "SUPERVISED")
				{ 
					// SUPERVISED and LATCHOUTPUT share the Value local. Each copies it onto the
					// unit right away, so their order does not matter.
					Assign(ref Value, Row);
					((MIO3361ForFanControl) LU).InputSupervised = Value;
				}
				else if(Row[0] == "FANCONTROL")
				{ 
					// The fan control is looked up on _CurrentControlUnit, which must already be
					// set when this row is met. The id is narrowed to byte, so in an unchecked
					// context 300 becomes 44. The lookup result is stored as returned. Reusing Id
					// here does not change LU.Id, which was copied earlier.
					Assign(ref Id, Row);
					((MIO3361ForFanControl) LU).FanControl = _CurrentControlUnit.FindFanControlWithGlobalId((byte) Id);
				}
				else if(Row[0] == "LATCHOUTPUT")
				{ 
					Assign(ref Value, Row);
					((MIO3361ForFanControl) LU).OutputLatched = Value;
				}
				else if(Row[0] == "START")
				{ 
					if(Row[1] == "OUTPUTS")
						ReadOutputs(LU.GetOutputs());
					else if(Row[1] == "INPUTS")
					{ 
						// Inputs are skipped, not read. The scan starts on the START INPUTS row
						// itself and advances until CheckEnd matches ENDINPUTS, so nothing reaches
						// the unit. Because the end row is consumed here, the outer loop resumes
						// on the row after it.
						for(; !CheckEnd(Row, "ENDINPUTS"); Row = NextLine());
					}
				}
			}
			return LU;
		}

		LoopUnit ReadAddressableBeacon4380()
		{
			string Name = string.Empty;
			uint Id = 0;

			AddressableBeacon4380 LU = new AddressableBeacon4380();

			// The end marker is ENDAB4380, a shorter form than the method's name.
			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "ENDAB4380"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START" && Row[1] == "OUTPUTS")
				{ 
					ReadOutputs(LU.GetOutputs());
				}
			}
			return LU;
		}

		LoopUnit Read9901()
		{
			string Name = string.Empty;
			uint Id = 0;
			LoopUnit LU = new TwoOutputs9901();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9901"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					if(Row[1] == "OUTPUTS")
						ReadOutputs(LU.GetOutputs());
				}
			}
			return LU;
		}
		
		LoopUnit Read9902()
		{
			string Name = string.Empty;
			uint Id = 0;
			LoopUnit LU = new TwoInputs9902();

			// Only an INPUTS section is read for this unit; a START row for any other section is
			// ignored.
			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9902"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					if(Row[1] == "INPUTS")
						ReadInputs(LU.GetInputs(), false);
				}
			}
			return LU;
		}

		LoopUnit Read9903()
		{
			string Name = string.Empty;
			uint Id = 0;
			LoopUnit LU = new ZoneInterface9903();

			// Only alarm points are read here, and the parent link is set after reading, as in
			// Read4601.
			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9903"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					if(Row[1] == "ALARMPOINTS")
					{ 
						ReadAlarmPoints(LU.GetAlarmPoints());
						foreach(AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
				}
			}
			return LU;
		}

		LoopUnit Read9904()
		{
			string Name = string.Empty;
			uint Id = 0;
			LoopUnit LU = new TwoOutputsTwoInputs9904();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9904"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					if(Row[1] == "OUTPUTS")
						ReadOutputs(LU.GetOutputs());
					else if(Row[1] == "INPUTS")
						ReadInputs(LU.GetInputs(), false);
				}
			}
			return LU;
		}

		LoopUnit Read9905()
		{
			string Name = string.Empty;
			uint Id = 0;
			bool Value = false;
			ZoneInterfaceFor4Zones9905 LU = new ZoneInterfaceFor4Zones9905();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9905"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "USED0")
				{ 
					Assign(ref Value, Row);
					LU.ZoneIsUsed[0] = Value;
				}
				else if(Row[0] == "USED1")
				{ 
					Assign(ref Value, Row);
					LU.ZoneIsUsed[1] = Value;
				}
				else if(Row[0] == "USED2")
				{ 
					Assign(ref Value, Row);
					LU.ZoneIsUsed[2] = Value;
				}
				else if(Row[0] == "USED3")
				{ 
					Assign(ref Value, Row);
					LU.ZoneIsUsed[3] = Value;
				}
				else if(Row[0] == "START" && Row[1] == "ZONELINEALARMPOINTS")
				{
					// Each slot gets a fresh point, already parented to this unit, before
					// ReadZoneLineAlarmPoints runs, so no slot is null while it reads.
					for(int i = 0; i < LU.ZoneLineAlarmPoints.Length; ++i)
						LU.ZoneLineAlarmPoints[i] = new ZoneLineAlarmPoint() { Parent = LU };
						
					ReadZoneLineAlarmPoints(LU.ZoneLineAlarmPoints);
					
					// Slots whose zone is not marked used are cleared afterwards, so USED rows
					// count only if they come before this section. For example, with USED0 true
					// and USED1 false, slot 0 keeps its point and slot 1 becomes null. ZoneIsUsed
					// must be at least as long as ZoneLineAlarmPoints.
					for(int i = 0; i < LU.ZoneLineAlarmPoints.Length; ++i)
						if(!LU.ZoneIsUsed[i])
							LU.ZoneLineAlarmPoints[i] = null;
				}
			}
			return LU;
		}

		LoopUnit Read9906()
		{
			string Name = string.Empty;
			uint Id = 0;
			LoopUnit LU = new AlarmDeviceUnit9906();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9906"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					if(Row[1] == "OUTPUTS")
						ReadOutputs(LU.GetOutputs());
				}
			}
			return LU;
		}

		LoopUnit Read9907()
		{
			string Name = string.Empty;
			uint Id = 0;
			// Only NAME and ID are read for this unit; every other row is passed over until
			// END9907.
			LoopUnit LU = new IsolatorForPowerSupply9907();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9907"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
			}
			return LU;
		}

		LoopUnit Read9909()
		{
			string Name = string.Empty;
			uint Id = 0;

			OpticalSmokeDetector9909 LU = new OpticalSmokeDetector9909();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9909"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					if(Row[1] == "ALARMPOINTS")
					{ 
						ReadAlarmPoints(LU.GetAlarmPoints());
						foreach(AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
					else if(Row[1] == "ALGORITHMDATALIST")
					{ 
						// The algorithm-data reader receives 0 and 21 here, passed through as they
						// stand, with the unit's single AlgorithmData wrapped in an array.
						ReadAlgorithmDataList(new AlgorithmData[]{LU.AlgorithmData}, 0, 21);
					}
				}
			}
			return LU;
		}

		LoopUnit Read9910()
		{
			string Name = string.Empty;
			uint Id = 0;

			AHD9910 LU = new AHD9910();

			for(string[] Row = NextLine(); Row != null && Row.Length > 0 && !CheckEnd(Row, "END9910"); Row = NextLine())
			{
				if(Row[0] == "NAME")
				{ 
					Assign(ref Name, Row);
					LU.Name = Name;
				}
				else if(Row[0] == "ID")
				{ 
					Assign(ref Id, Row);
					LU.Id = Id;
				}
				else if(Row[0] == "START")
				{ 
					if(Row[1] == "ALARMPOINTS")
					{ 
						ReadAlarmPoints(LU.GetAlarmPoints());
						foreach(AlarmPoint AP in LU.GetAlarmPoints())
							AP.Parent = LU;
					}
					else if(Row[1] == "ALGORITHMDATALIST")
					{ 
						// Only HeatAlgorithmData is wrapped and handed on, with 1 and 22 as the
						// trailing integers.
						ReadAlgorithmDataList(new AlgorithmData[]{LU.HeatAlgorithmData}, 1, 22);
					}
				}
			}
			return LU;
		}
	}
}
