/*
 * Reads and writes blocks of a line-based text format in which each block opens with "START tag",
 * holds one keyword line per value, and closes with "END tag", with each nesting level indented
 * one tab deeper. Each reader pulls lines with NextLine, branches on the first token, and stops at
 * its matching END tag (CheckEnd), an empty line or end of input. A START line for a nested block
 * is handed to the matching reader, which consumes lines through that block's own END. Writers
 * send text to _SW from objects held by _Doc. Readers fill _System or _CurrentControlUnit, which
 * must be set before they run, and register new objects through _Doc.AddSerializing.
 */
using System;
using System.Collections.Generic;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.Types;
using Newtonsoft.Json;
using Constants = BRARINIA.ZENRELIA.Constants;

namespace BRARINIA.ZENRELIA.Data
{
	public partial class G3DocumentSerializerV1_1 : IDocumentSerializer
	{
		/// <summary>
		/// Runs after the "START GFBP4583" line has been consumed and reads up to its END line. The
		/// board starts with an empty name, id 0 and _CurrentControlUnit, so any keyword missing
		/// from the file leaves that default in place.
		/// </summary>
		GFBP4583 ReadGFBP4583()
		{
			GFBP4583 R = new GFBP4583("", 0, _CurrentControlUnit);

			string Name = string.Empty;
			uint Id = 0;

			// The loop ends on any of three conditions: end of input (null), a line with no
			// tokens, or the END GFBP4583 line.
			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "GFBP4583"); l = NextLine())
				if (l[0] == "NAME")
				{
					// Assign fills the local by ref, and the value is then copied to the board.
					Assign(ref Name, l);
					R.Name = Name;
				}
				else if (l[0] == "ID")
				{
					Assign(ref Id, l);
					R.Id = Id;
				}
				else if (l[0] == "START" && l[1] == "INPUTS")
				{
					// The inputs collection is created only when an INPUTS block is present, and
					// it is created before ReadInputs is given R.Inputs to fill.
					R.CreateInputs();
					ReadInputs(R.Inputs, true);
				}
				else if (l[0] == "START" && l[1] == "OUTPUTS")
				{
					R.CreateOutputs();
					ReadOutputs(R.Outputs);
				}
			return R;
		}
		/// <summary>
		/// Writes NAME and ID, then inputs, then outputs, each one tab deeper than the START and
		/// END lines. ReadGFBP4583 branches on keywords, so it also accepts these lines in another
		/// order.
		/// </summary>
		void WriteGFBP4583(GFBP4583 R, string Indent)
		{
			_SW.WriteLine(Indent + "START GFBP4583");
			_SW.WriteLine(Indent + "\tNAME " + R.Name);
			_SW.WriteLine(Indent + "\tID " + R.Id.ToString());
			WriteInputs(R.Inputs, Indent + "\t");
			WriteOutputs(R.Outputs, Indent + "\t");
			_SW.WriteLine(Indent + "END GFBP4583");
		}

		/// <summary>
		/// Each recognised board is given the control unit's ExpansionBoards collection as its
		/// Parent and is then handed to _Doc.AddSerializing instead of being added to the
		/// collection here. START lines with other tags match none of these branches.
		/// </summary>
		void ReadExpansionBoards()
		{
			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "EXPANSIONBOARDS"); l = NextLine())
				if (l[0] == "START")
				{
					if (l[1] == "DET4580")
					{
						EBLObject DET4580 = ReadDET4580();
						DET4580.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, DET4580);
					}
					else if (l[1] == "RE4581")
					{
						EBLObject RE4581 = ReadRE4581();
						RE4581.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, RE4581);
					}
					else if (l[1] == "GFBP4583")
					{
						EBLObject GFBP4583 = ReadGFBP4583();
						GFBP4583.Parent = _CurrentControlUnit.ExpansionBoards;
						_Doc.AddSerializing(this, GFBP4583);
					}
				}
		}
		/// <summary>
		/// Chooses the writer by runtime type. A board that is not a DET4580, RE4581 or GFBP4583
		/// produces no lines, so only these three kinds get through a write and read.
		/// </summary>
		void WriteExpansionBoards(EBLObjectCollection<ExpansionBoard> Boards, string Indent)
		{
			_SW.WriteLine(Indent + "START EXPANSIONBOARDS");
			foreach (ExpansionBoard EB in Boards)
				if (EB is DET4580)
					WriteDET4580(EB as DET4580, Indent + "\t");
				else if (EB is RE4581)
					WriteRE4581(EB as RE4581, Indent + "\t");
				else if (EB is GFBP4583)
					WriteGFBP4583(EB as GFBP4583, Indent + "\t");
			_SW.WriteLine(Indent + "END EXPANSIONBOARDS");
		}

		/// <summary>
		/// A null unit writes nothing, not even START and END. ID is written before NAME and
		/// outputs before inputs, and Read9908 accepts either order.
		/// </summary>
		void Write9908Unit(EightOutputsEightInputs9908 LU, string Indent)
		{
			if (LU != null)
			{
				_SW.WriteLine(Indent + "START 9908");
				_SW.WriteLine(Indent + "\tID " + LU.Id.ToString());
				_SW.WriteLine(Indent + "\tNAME " + LU.Name);

				WriteOutputs(LU.GetOutputs(), Indent + "\t");
				WriteInputs(LU.GetInputs(), Indent + "\t");
				_SW.WriteLine(Indent + "END 9908");
			}
		}
		/// <summary>
		/// The unit is built with a null parent, and Read9908Collection sets Parent after this
		/// returns. The input and output collections come from GetInputs/GetOutputs with no create
		/// step, and ReadInputs is passed false where the control-unit and GFBP4583 readers pass
		/// true.
		/// </summary>
		EightOutputsEightInputs9908 Read9908()
		{
			string Name = string.Empty;
			uint Id = 0;
			EightOutputsEightInputs9908 R = new EightOutputsEightInputs9908(null);

			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "9908"); l = NextLine())
				if (l[0] == "NAME")
				{
					Assign(ref Name, l);
					R.Name = Name;
				}
				else if (l[0] == "ID")
				{
					Assign(ref Id, l);
					R.Id = Id;
				}
				else if (l[0] == "START" && l[1] == "OUTPUTS")
				{
					ReadOutputs(R.GetOutputs());
				}
				else if (l[0] == "START" && l[1] == "INPUTS")
				{
					ReadInputs(R.GetInputs(), false);
				}
			return R;
		}
		/// <summary>
		/// Each entry of C.Items goes through Write9908Unit, so null entries add no lines between
		/// the collection's START and END.
		/// </summary>
		void Write9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C, string Indent)
		{
			_SW.WriteLine(Indent + "START COLLECTION9908");
			foreach (EightOutputsEightInputs9908 U in C.Items)
				Write9908Unit(U, Indent + "\t");
			_SW.WriteLine(Indent + "END COLLECTION9908");
		}
		/// <summary>
		/// Units go straight into C and are given _CurrentControlUnit as their Parent, without the
		/// _Doc.AddSerializing step that expansion boards use.
		/// </summary>
		void Read9908Collection(EBLObjectCollection<EightOutputsEightInputs9908> C)
		{
			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "COLLECTION9908"); l = NextLine())
			{
				if (l[0] == "START" && l[1] == "9908")
				{
					EightOutputsEightInputs9908 U = Read9908();
					U.Parent = _CurrentControlUnit;
					C.Add(U);
				}
			}
		}

		/// <summary>
		/// Writes a presence map with one character per possible control-unit number: '1' if
		/// FindControlUnit finds that number, '0' if not. For example, a limit of 4 with units 0
		/// and 2 gives "CONTROLUNITS 1010".
		/// </summary>
		void WriteExistingControlUnits()
		{
			_SW.Write("\tCONTROLUNITS ");
			for (uint i = 0; i < _Doc.Constants.MaxNumberOfControlUnits; i++)
				if (_Doc.FindControlUnit(i) != null)
					_SW.Write('1');
				else
					_SW.Write('0');
			// The map is built with Write calls, so this WriteLine ends the CONTROLUNITS line.
			_SW.WriteLine();
		}
		/// <summary>
		/// Values are written with ToString, so booleans appear as True/False and enums by member
		/// name. That is the form bool.Parse and Enum.Parse in ReadSystem read back.
		/// </summary>
		void WriteSystem()
		{
			_SW.WriteLine("START SYSTEM");
			_SW.WriteLine("\tID {0}", _Doc.FireAlarmSystem.Id);
			_SW.WriteLine("\tNAME {0}", _Doc.FireAlarmSystem.Name);
			WriteExistingControlUnits();
			_SW.WriteLine("\tMAINPOWERLOSSFAULTDELAYTIME " + _Doc.FireAlarmSystem.MainPowerLossFaultDelayTime.ToString());
			_SW.WriteLine("\tDOORCLOSINGBYTIMEACTIVE " + _Doc.FireAlarmSystem.DoorClosingByTimeActive.ToString());
			// Only hour and minute are written, for example 07:30. DateTime.Parse on such a
			// time-only string returns that time on the current date, so the stored date part does
			// not survive a round trip.
			_SW.WriteLine("\tDOORCLOSINGTIME " + _Doc.FireAlarmSystem.DoorClosingTime.ToString("HH:mm"));
			_SW.WriteLine("\tDISABLEROUTINGEQUIPMENTBYDOORSWITCH " + _Doc.FireAlarmSystem.DisableRoutingEquipmentByDoorSwitch.ToString());
			_SW.WriteLine("\tFLASHLEDON3333 " + _Doc.FireAlarmSystem.FlashLEDOn3333.ToString());
			_SW.WriteLine("\tALERTANNUNCIATIONACKTIME " + _Doc.FireAlarmSystem.AlertAnnunciationAcknowledgementTime.ToString());
			_SW.WriteLine("\tALERTANNUNCIATIONINVTIME " + _Doc.FireAlarmSystem.AlertAnnunciationInvestigationTime.ToString());
			_SW.WriteLine("\tNUMAAZONES " + _Doc.FireAlarmSystem.NumberOfAlertAnnunciationZones.ToString());
			_SW.WriteLine("\tMULTIPLEAA " + _Doc.FireAlarmSystem.MultipleAlertAnnunciationAlarmsInSameZoneAllowed.ToString());
			_SW.WriteLine("\tSILENCEBUZZERBYDOORSWITCH " + _Doc.FireAlarmSystem.SilenceBuzzerWithDoorSwitch.ToString());
			_SW.WriteLine("\tZONELINEINPUTDELAYTIME " + _Doc.FireAlarmSystem.ZoneLineInputDelayTime.ToString());
			_SW.WriteLine("\tALARMDELAYTIME " + _Doc.FireAlarmSystem.AlarmPointDelayTime.ToString());
			_SW.WriteLine("\tAAFACKTIME " + _Doc.FireAlarmSystem.AAFAcknowledgeTime.ToString());
			_SW.WriteLine("\tAAFINVTIME " + _Doc.FireAlarmSystem.AAFInvestigationTime.ToString());
			_SW.WriteLine("\tRESETMETHOD " + _Doc.FireAlarmSystem.AlarmResetMethod.ToString());
			_SW.WriteLine("\tGLOBALRESETFC " + _Doc.FireAlarmSystem.GlobalResetOfFanControlOutputs.ToString());
			_SW.WriteLine("\tLATCHFAULTS " + _Doc.FireAlarmSystem.LatchFaults.ToString());
			_SW.WriteLine("\tREDUNDANT " + _Doc.FireAlarmSystem.RedundantTLON.ToString());
			_SW.WriteLine("\tDAYLIGHT " + _Doc.FireAlarmSystem.UseDayLightSaving.ToString());
			_SW.WriteLine("\tPREWARNING " + _Doc.FireAlarmSystem.UsePreWarning.ToString());
			_SW.WriteLine("\tENHDIS " + _Doc.FireAlarmSystem.UseEnhancedDisablement.ToString());
			_SW.WriteLine("\tSILENCESWITCHDISABLESALARMDEVICES " + _Doc.FireAlarmSystem.SilenceSwitchDisablesAlarmDevices.ToString());

			// The text is split on the platform newline, and only the first two lines are kept, as
			// UD1 and UD2. For example, "A", "B" and "C" on three lines give UD1 A and UD2 B, and
			// C is not written. Split on an empty text yields one empty element, so a UD1 line is
			// written even then.
			string[] UD = _Doc.FireAlarmSystem.UserDefinableText.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.None);
			if (UD.Length > 0)
				SW.WriteLine("\tUD1 " + UD[0]);
			if (UD.Length > 1)
				SW.WriteLine("\tUD2 " + UD[1]);
			WriteTwoZoneDependencies("\t");
			_SW.WriteLine("END SYSTEM");
		}

		/// <summary>
		/// Each dependency string is written unchanged after a ZONES keyword, one per line, in list
		/// order.
		/// </summary>
		void WriteTwoZoneDependencies(string Indent)
		{
			_SW.WriteLine(Indent + "START 2ZDEP");
			for (int i = 0; i < _Doc.FireAlarmSystem.TwoZoneDependencies.Count; i++)
				_SW.WriteLine(Indent + "\tZONES " + _Doc.FireAlarmSystem.TwoZoneDependencies[i]);
			_SW.WriteLine(Indent + "END 2ZDEP");
		}

		/// <summary>
		/// Takes the second token of every line in the block regardless of its keyword. A line with
		/// a keyword only still adds an empty string, so the entry count matches the number of
		/// lines read.
		/// </summary>
		List<String> ReadTwoZoneDependencies()
		{
			List<String> L = new List<string>();
			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "2ZDEP"); l = NextLine())
				if (l.Length > 1)
					L.Add(l[1]);
				else
					L.Add(string.Empty);
			return L;
		}

		/// <summary>
		/// Fills _System one keyword at a time. ID and CONTROLUNITS, which WriteSystem emits, have
		/// no branch here and are passed over. Numeric values go through ushort.Parse or
		/// uint.Parse, so a value that is not a number or is out of range throws and ends the read.
		/// </summary>
		void ReadSystem()
		{
			String Name = string.Empty;

			// The UD1 branch replaces the text and the UD2 branch appends a newline and its value,
			// so UD1 has to come before UD2. If UD2 came first, its value would be overwritten.
			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "SYSTEM"); l = NextLine())
				if (l[0] == "MAINPOWERLOSSFAULTDELAYTIME")
					_System.MainPowerLossFaultDelayTime = ushort.Parse(l[1]);
				else if (l[0] == "DOORCLOSINGBYTIMEACTIVE")
					_System.DoorClosingByTimeActive = bool.Parse(l[1]);
				else if (l[0] == "DOORCLOSINGTIME")
					_System.DoorClosingTime = DateTime.Parse(l[1]);
				else if (l[0] == "DISABLEROUTINGEQUIPMENTBYDOORSWITCH")
					_System.DisableRoutingEquipmentByDoorSwitch = (eRoutingEquipmentDoorBehaviour)Enum.Parse(typeof(eRoutingEquipmentDoorBehaviour), l[1]);
				else if (l[0] == "FLASHLEDON3333")
					_System.FlashLEDOn3333 = bool.Parse(l[1]);
				else if (l[0] == "ALERTANNUNCIATIONACKTIME")
					_System.AlertAnnunciationAcknowledgementTime = uint.Parse(l[1]);
				else if (l[0] == "ALERTANNUNCIATIONINVTIME")
					_System.AlertAnnunciationInvestigationTime = uint.Parse(l[1]);
				else if (l[0] == "NUMAAZONES")
					_System.NumberOfAlertAnnunciationZones = uint.Parse(l[1]);
				else if (l[0] == "MULTIPLEAA")
					_System.MultipleAlertAnnunciationAlarmsInSameZoneAllowed = bool.Parse(l[1]);
				else if (l[0] == "SILENCEBUZZERBYDOORSWITCH")
					_System.SilenceBuzzerWithDoorSwitch = bool.Parse(l[1]);
				else if (l[0] == "ZONELINEINPUTDELAYTIME")
					_System.ZoneLineInputDelayTime = (eZoneLineDelayTime)Enum.Parse(typeof(eZoneLineDelayTime),
																		   l[1]);
				else if (l[0] == "ALARMDELAYTIME")
					_System.AlarmPointDelayTime = ushort.Parse(l[1]);
				else if (l[0] == "AAFACKTIME")
					_System.AAFAcknowledgeTime = ushort.Parse(l[1]);
				else if (l[0] == "AAFINVTIME")
					_System.AAFInvestigationTime = ushort.Parse(l[1]);
				else if (l[0] == "RESETMETHOD")
					_System.AlarmResetMethod = (eAlarmResetMethod)Enum.Parse(typeof(eAlarmResetMethod), l[1]);
				else if (l[0] == "GLOBALRESETFC")
					_System.GlobalResetOfFanControlOutputs = bool.Parse(l[1]);
				else if (l[0] == "LATCHFAULTS")
					_System.LatchFaults = bool.Parse(l[1]);
				else if (l[0] == "REDUNDANT")
					_System.RedundantTLON = bool.Parse(l[1]);
				else if (l[0] == "DAYLIGHT")
					_System.UseDayLightSaving = bool.Parse(l[1]);
				else if (l[0] == "PREWARNING")
					_System.UsePreWarning = bool.Parse(l[1]);
				else if (l[0] == "ENHDIS")
					_System.UseEnhancedDisablement = bool.Parse(l[1]);
				else if (l[0] == "SILENCESWITCHDISABLESALARMDEVICES")
					_System.SilenceSwitchDisablesAlarmDevices = bool.Parse(l[1]);
				else if (l[0] == "NAME")
				{
					// The name goes through a local filled by Assign before it is set on _System.
					Assign(ref Name, l);
					_System.Name = Name;
				}
				else if (l[0] == "UD1" && l.Length > 1)
					_System.UserDefinableText = l[1];
				else if (l[0] == "UD2" && l.Length > 1)
					_System.UserDefinableText += System.Environment.NewLine + l[1];
				else if (l[0] == "START" && l[1] == "2ZDEP")
					_System.TwoZoneDependencies = ReadTwoZoneDependencies();
		
		}

		void ReadSelectiveAlarmResetCollection()
		{
		}

		void WriteSelectiveAlarmResetCollection(EBLObjectCollection<ControlUnit> C, string Indent)
		{
		}

		/// <summary>
		/// With the backup flag set, writes a text database first. It holds only the texts of alarm
		/// points whose ParentControlUnit is this unit, found by zone and address, and it appears
		/// ahead of the control unit block. Points with no text record are skipped.
		/// </summary>
		void WriteControlUnit(ControlUnit CU, bool fWriteSystemInfoForBackup)
		{
			if (fWriteSystemInfoForBackup)
			{
				TextDataBase TDB = new TextDataBase(_Doc);
				foreach (AlarmPoint AP in _Doc.AlarmPoints)
					if (AP.ParentControlUnit == CU)
					{
						TextRecord TR = _Doc.Texts.Find(AP.Zone, AP.Address);
						if (TR != null)
							TDB.AddSerializing(TR);
					}
				WriteTexts(TDB, string.Empty);
			}

			_SW.WriteLine("START EBLG3CONTROLUNIT");
			_SW.WriteLine("\tID {0}", CU.Id);
			_SW.WriteLine("\tNAME {0}", CU.Name);
			// This seconds-precision pattern is the first one ReadControlUnit tries when it parses
			// DOWNLOADED.
			_SW.WriteLine("\tDOWNLOADED {0}", CU.LatestDownload.ToString("yyyy-MM-dd HH:mm:ss"));
			_SW.WriteLine("\tPRINTER {0}", CU.Printer);
			_SW.WriteLine("\tMMI {0}", CU.MMI);
			_SW.WriteLine("\tDATACONVERTER {0}", CU.DataConverter);
			_SW.WriteLine("\tUSESELECTIVEALARMRESET {0}", CU.UseSelectiveAlarmReset);
			_SW.WriteLine("\tSUPPRESSBUZZERDURINGFAULT {0}", CU.SuppressBuzzerDuringFault);
			_SW.WriteLine("\tPREWARNING {0}", CU.UsePreWarning);
			_SW.WriteLine("\tNLU {0}", CU.NumberOfProgrammedLoopUnits);
			WriteInputs(CU.Inputs, "\t");
			// Relay and voltage outputs are both written under the same OUTPUTS tag.
			// ReadControlUnit tells them apart only by order (the first block is relay, the next
			// is voltage), so this order must be kept.
			WriteOutputs(CU.RelayOutputs, "\t");
			var F = CU.VoltageOutputs;
			WriteOutputs(F, "\t");
			// IOMS and LOOPS are both written from CU.Loops.
			WriteIOMS(CU.Loops, "\t");
			WriteLoops(CU.Loops, "\t");

			WriteDisplayUnits(CU.DisplayUnits, "\t");
			WriteExpansionBoards(CU.ExpansionBoards, "\t");

			WriteInterlockingCombinations(CU.InterlockingCombinations, "\t");

			WriteSelectedAlarmPresentationControlUnits(CU, "\t");

			_SW.WriteLine("END EBLG3CONTROLUNIT");
		}

		/// <summary>
		/// Fills _CurrentControlUnit, which must be set before the call. Blocks with recognised
		/// tags go to their own readers. Blocks with any other tag are skipped through their END
		/// line, so their contents are not taken as control-unit keywords.
		/// </summary>
		void ReadControlUnit()
		{
			// Tracks whether a relay-output block has been read. The first OUTPUTS block fills
			// RelayOutputs, and every later one fills VoltageOutputs.
			bool SecondOutput = false;
			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "EBLG3CONTROLUNIT"); l = NextLine())
			{
				if (l[0] == "ID")
					_CurrentControlUnit.Id = uint.Parse(l[1]);
				else if (l[0] == "NAME")
					_CurrentControlUnit.Name = l.Length > 1 ? l[1] : string.Empty;
				else if (l[0] == "DOWNLOADED")
				{
					// Tries the "yyyy-MM-dd HH:mm:ss" pattern that WriteControlUnit uses, then the
					// same pattern without seconds. If both fail, LatestDownload becomes
					// DateTime.MinValue. The bare catch blocks also absorb a missing value token,
					// so a DOWNLOADED line with no value gives MinValue.
					bool assigned = false;
					try
					{
						_CurrentControlUnit.LatestDownload = DateTime.ParseExact(l[1], "yyyy-MM-dd HH:mm:ss", null);
						assigned = true;
					}
					catch
					{ }

					if (assigned == false)
					{
						try
						{
							_CurrentControlUnit.LatestDownload = DateTime.ParseExact(l[1], "yyyy-MM-dd HH:mm", null);
						}
						catch
						{
							_CurrentControlUnit.LatestDownload = DateTime.MinValue;
						}
					}

				}
				else if (l[0] == "PRINTER")
					_CurrentControlUnit.Printer = bool.Parse(l[1]);
				else if (l[0] == "MMI")
					_CurrentControlUnit.MMI = bool.Parse(l[1]);
				else if (l[0] == "DATACONVERTER")
					_CurrentControlUnit.DataConverter = bool.Parse(l[1]);
				else if (l[0] == "USESELECTIVEALARMRESET")
					_CurrentControlUnit.UseSelectiveAlarmReset = bool.Parse(l[1]);
				else if (l[0] == "SUPPRESSBUZZERDURINGFAULT")
					_CurrentControlUnit.SuppressBuzzerDuringFault = bool.Parse(l[1]);
				else if (l[0] == "PREWARNING")
					_CurrentControlUnit.UsePreWarning = bool.Parse(l[1]);
				else if (l[0] == "NLU")
					_CurrentControlUnit.NumberOfProgrammedLoopUnits = int.Parse(l[1]);
				else if (l[0] == "START" && l[1] == "LOOPS")
					ReadLoops(_CurrentControlUnit.Loops);
				else if (l[0] == "START" && l[1] == "IOMS")
					ReadIOMS(_CurrentControlUnit.Loops);
				else if (l[0] == "START" && l[1] == "OUTPUTS")
				{
					if (SecondOutput == false)
					{
						ReadOutputs(_CurrentControlUnit.RelayOutputs);
						SecondOutput = true;
					}
					else
					{
						var F = _CurrentControlUnit.VoltageOutputs;
						ReadOutputs(F);
					}
				}
				else if (l[0] == "START" && l[1] == "INPUTS")
					ReadInputs(_CurrentControlUnit.Inputs, true);
				else if (l[0] == "START" && l[1] == "INTERLOCKINGCOMBINATIONS")
					ReadInterlockingCombinations(_CurrentControlUnit.InterlockingCombinations);
				else if (l[0] == "START" && l[1] == "DISPLAYUNITS")
					ReadDisplayUnits(_CurrentControlUnit.DisplayUnits);
				else if (l[0] == "START" && l[1] == "EXPANSIONBOARDS")
					ReadExpansionBoards();
				else if (l[0] == "START" && l[1] == "COLLECTION9904")
				{
				}
				else if (l[0] == "START" && l[1] == "SELECTIVEALARMPRESENTATION")
				{
					ReadSelectedAlarmPresentationControlUnits(_CurrentControlUnit);
				}
				else if (l[0] == "START")
				{
					// Consumes lines until the END line for this unknown block's tag, so nested
					// keywords such as NAME or ID cannot overwrite control-unit values.
					string EndTag = l[1];
					for (; !CheckEnd(l, EndTag); l = NextLine())
					{
					}
				}
			}
		}

		/// <summary>
		/// Each interval becomes a FROM line followed by a TO line. ReadTimeChannelDay relies on
		/// this pairing.
		/// </summary>
		void WriteTimeChannelDay(List<BRARINIA.ZENRELIA.Types.Interval> Day, string Indent)
		{
			_SW.WriteLine(Indent + "START DAY");
			foreach (Interval I in Day)
			{
				_SW.WriteLine(Indent + "\tFROM " + I.F.ToString());
				_SW.WriteLine(Indent + "\tTO " + I.T.ToString());
			}
			_SW.WriteLine(Indent + "END DAY");
		}

		/// <summary>
		/// FROM only records a start value. Each TO creates an interval from the most recent FROM
		/// and this TO. For example, FROM 480 and then TO 1020 add Interval(480, 1020). A TO with
		/// no earlier FROM in the day uses 0 as the start. Reading stops at END DAY or at any line
		/// with fewer than two tokens.
		/// </summary>
		void ReadTimeChannelDay(List<BRARINIA.ZENRELIA.Types.Interval> Day)
		{
			string[] l = NextLine();
			int F = 0;
			int T = 0;

			for (; l.Length > 1 && !CheckEnd(l, "DAY"); l = NextLine())
				if (l[0] == "FROM")
					Assign(ref F, l);
				else if (l[0] == "TO")
				{
					Assign(ref T, l);
					Day.Add(new Interval(F, T));
				}
		}

		/// <summary>
		/// Writes exactly eight DAY blocks in a fixed order (Monday to Sunday, then national
		/// holiday). The blocks carry no day name, so ReadTimeChannel assigns them by position.
		/// </summary>
		void WriteTimeChannel(InternalTimeChannel TC, string Indent)
		{
			_SW.WriteLine(Indent + "START TIMECHANNEL");
			_SW.WriteLine(Indent + "\tID " + TC.Id.ToString());
			_SW.WriteLine(Indent + "\tNAME " + TC.Name);
			_SW.WriteLine(Indent + "\tREADONLY " + TC.ReadOnly.ToString());
			WriteTimeChannelDay(TC.MondayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.TuesdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.WednesdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.ThursdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.FridayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.SaturdayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.SundayIntervals, Indent + "\t");
			WriteTimeChannelDay(TC.NHIntervals, Indent + "\t");
			_SW.WriteLine(Indent + "END TIMECHANNEL");
		}

		/// <summary>
		/// Counts DAY blocks in i to choose the target list in write order. A ninth or later DAY
		/// block matches no case, so none of its intervals are stored.
		/// </summary>
		void ReadTimeChannel(InternalTimeChannel TC)
		{
			uint Id = 0;
			string Name = string.Empty;

			int i = 0;
			string[] l = NextLine();
			for (; l.Length > 0 && !CheckEnd(l, "TIMECHANNEL"); l = NextLine())
				if (l[0] == "ID")
				{
					Assign(ref Id, l);
					TC.Id = Id;
				}
				else if (l[0] == "NAME")
				{
					Assign(ref Name, l);
					TC.Name = Name;
				}
				else if (l[0] == "READONLY")
					Assign(ref TC.ReadOnly, l);
				else if (l[0] == "START" && l[1] == "DAY")
				{
					switch (i++)
					{
						case 0: // Monday
							ReadTimeChannelDay(TC.MondayIntervals);
							break;
						case 1: // Tuesday
							ReadTimeChannelDay(TC.TuesdayIntervals);
							break;
						case 2: // Wednesday
							ReadTimeChannelDay(TC.WednesdayIntervals);
							break;
						case 3: // Thursday
							ReadTimeChannelDay(TC.ThursdayIntervals);
							break;
						case 4: // Friday
							ReadTimeChannelDay(TC.FridayIntervals);
							break;
						case 5: // Saturday
							ReadTimeChannelDay(TC.SaturdayIntervals);
							break;
						case 6: // Sunday
							ReadTimeChannelDay(TC.SundayIntervals);
							break;
						case 7: // National Holiday
							ReadTimeChannelDay(TC.NHIntervals);
							break;
					}
				}
		}

		/// <summary>
		/// Each channel is cast with "as" to InternalTimeChannel and written one tab deep.
		/// </summary>
		void WriteTimeChannels()
		{
			_SW.WriteLine("START TIMECHANNELS");
			foreach (var TC in _Doc.InternalTimeChannels)
				WriteTimeChannel(TC as InternalTimeChannel, "\t");
			_SW.WriteLine("END TIMECHANNELS");
		}

		/// <summary>
		/// Each channel is created with an empty name, id 0 and _System as owner, filled by
		/// ReadTimeChannel, and then registered with _Doc.AddSerializing.
		/// </summary>
		void ReadTimeChannels()
		{
			for (string[] l = NextLine(); l.Length > 1 && !CheckEnd(l, "TIMECHANNELS"); l = NextLine())
				if (l[0] == "START" && l[1] == "TIMECHANNEL")
				{
					InternalTimeChannel Channel = new InternalTimeChannel("", 0, _System);
					ReadTimeChannel(Channel);
					_Doc.AddSerializing(this, Channel);
				}
		}

		/// <summary>
		/// Only the name is written. ReadExternalTimeChannel reads only NAME, so a read-back
		/// channel keeps the id 0 it was constructed with.
		/// </summary>
		void WriteExternalTimeChannel(ExternalTimeChannel TC, string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALTIMECHANNEL");
			_SW.WriteLine(Indent + "\tNAME " + TC.Name);
			_SW.WriteLine(Indent + "END EXTERNALTIMECHANNEL");
		}

		/// <summary>
		/// Reading stops at END EXTERNALTIMECHANNEL or at a line with fewer than two tokens.
		/// </summary>
		void ReadExternalTimeChannel(ExternalTimeChannel TC)
		{
			for (string[] l = NextLine(); l.Length > 1 && !CheckEnd(l, "EXTERNALTIMECHANNEL"); l = NextLine())
				if (l[0] == "NAME")
				{
					String Name = string.Empty;
					Assign(ref Name, l);
					TC.Name = Name;
				}
		}

		void WriteExternalTimeChannels(string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALTIMECHANNELS");
			foreach (ExternalTimeChannel TC in _Doc.ExternalTimeChannels)
				WriteExternalTimeChannel(TC, Indent + "\t");
			_SW.WriteLine(Indent + "END EXTERNALTIMECHANNELS");
		}

		/// <summary>
		/// Each channel is created with an empty name, id 0 and _System as owner, filled, and then
		/// registered with _Doc.AddSerializing.
		/// </summary>
		void ReadExternalTimeChannels()
		{
			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "EXTERNALTIMECHANNELS"); l = NextLine())
				if (l[0] == "START" && l[1] == "EXTERNALTIMECHANNEL")
				{
					ExternalTimeChannel TC = new ExternalTimeChannel("", 0, _System);
					ReadExternalTimeChannel(TC);
					_Doc.AddSerializing(this, TC);
				}
		}

		/// <summary>
		/// Writes ID and then TEXT. ReadExternalFault reads them by keyword, so their order does
		/// not matter.
		/// </summary>
		void WriteExternalFault(ExternalFault EF, string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALFAULT");
			_SW.WriteLine(Indent + "\tID " + EF.Id.ToString());
			_SW.WriteLine(Indent + "\tTEXT " + EF.Text);
			_SW.WriteLine(Indent + "END EXTERNALFAULT");
		}

		/// <summary>
		/// Reading stops at END EXTERNALFAULT or at a line with fewer than two tokens. TEXT and ID
		/// each go through a local filled by Assign.
		/// </summary>
		void ReadExternalFault(ExternalFault EF)
		{
			for (string[] l = NextLine(); l.Length > 1 && !CheckEnd(l, "EXTERNALFAULT"); l = NextLine())
				if (l[0] == "TEXT")
				{
					String Text = string.Empty;
					Assign(ref Text, l);
					EF.Text = Text;
				}
				else if (l[0] == "ID")
				{
					UInt32 Id = 0;
					Assign(ref Id, l);
					EF.Id = Id;

				}
		}

		void WriteExternalFaults(string Indent)
		{
			_SW.WriteLine(Indent + "START EXTERNALFAULTS");
            foreach (ExternalFault EF in _Doc.ExternalFaults)
				WriteExternalFault(EF, Indent + "\t");
			_SW.WriteLine(Indent + "END EXTERNALFAULTS");
		}

		/// <summary>
		/// Each fault is created with an empty text, id 0 and _System as owner, filled by
		/// ReadExternalFault, and then registered with _Doc.AddSerializing.
		/// </summary>
		void ReadExternalFaults()
		{
			for (string[] l = NextLine(); l != null && l.Length > 0 && !CheckEnd(l, "EXTERNALFAULTS"); l = NextLine())
				if (l[0] == "START" && l[1] == "EXTERNALFAULT")
				{
					ExternalFault EF = new ExternalFault("", 0, _System);
					ReadExternalFault(EF);
					_Doc.AddSerializing(this, EF);
				}
		}
	}
}
